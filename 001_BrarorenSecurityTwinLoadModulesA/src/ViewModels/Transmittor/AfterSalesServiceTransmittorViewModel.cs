/*
 * Shows the after-sales counters of one transmitter memory area as a list of read-only text items.
 * Initialize is given the memory area and, in a fixed order, builds one item per counter through
 * InstantiateParameter. A counter that cannot be read becomes an error item instead, and all items
 * are then enabled or disabled together from the connection and load state. The counter item
 * fields are kept so that culture changes can relabel them. Cleanup cleans up each item and clears
 * the collection and fields.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Transmittor
{
    public class AfterSalesServiceTransmittorViewModel : CommonMemoryAreaViewModel
    {
        #region Variables

        #region Properties

        /// <summary>
        /// An ObservableCollection exposed as IList, so a bound view sees every item as it is
        /// added.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        #endregion

        #region Fields

        private BaseConfigurationParameterViewModel m_CounterDaysDataContext;
        private BaseConfigurationParameterViewModel m_CounterPowerDataContext;
        private BaseConfigurationParameterViewModel m_CounterResetWatchdogDataContext;
        private BaseConfigurationParameterViewModel m_CounterManagerBufferOverflowDataContext;
        private BaseConfigurationParameterViewModel m_CounterResetTranscapDataContext;
        private BaseConfigurationParameterViewModel m_CounterResetAtmelDataContext;
        private BaseConfigurationParameterViewModel m_CounterResetPicDataContext;
        private BaseConfigurationParameterViewModel m_CounterFirmwareUpdateOkDataContext;
        private BaseConfigurationParameterViewModel m_CounterFirmwareUpdateKoDataContext;
        
        /// <summary>
        /// The area passed to the last Initialize; the counter factories read it and
        /// SetConnectionMode checks its Loaded flag.
        /// </summary>
        private MemoryAreaTransmittorAfterSalesService205Bo m_MemoryArea;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="communicationService">The service to handle communication operations.</param>
        public AfterSalesServiceTransmittorViewModel(ICommunicationService communicationService) :
            base(communicationService)
        {
            // Created here and set to null only by Cleanup, so Initialize must not be called after
            // Cleanup.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null area gives CardNoSet and no items. Items are appended on each call without
        /// clearing, so calling this twice would list every counter twice.
        /// </summary>
        public void Initialize(MemoryAreaTransmittorAfterSalesService205Bo memoryArea)
        {
            m_MemoryArea = memoryArea;

            if (m_MemoryArea != null)
            {
                // The state is set before any item is built. An area that is not fully loaded
                // still lists its counters, but as PartiallyLoaded.
                LoadingMemoryArea = m_MemoryArea.Loaded ? LoadingDevice.Loaded : LoadingDevice.PartiallyLoaded;

                #region CounterDays

                {
                    // Each block is wrapped in its own braces so that it can declare its own title
                    // variable, which its lambda captures.
                    string title = AfterSalesServiceResources.CounterDays;

                    // The counter is formatted with the invariant culture, so a value of 1234 is
                    // shown as "1234" in every language. If the read throws a memory-area error,
                    // this field holds an error item instead.
                    m_CounterDaysDataContext = InstantiateParameter(title, string.Empty,
                        () => new TextBlockViewModel(title, string.Empty,
                            m_MemoryArea.CounterDays.ToString(CultureInfo.InvariantCulture)));

                    // Adding in this order fixes the display order of the nine counters, with
                    // CounterDays first.
                    Parameters.Add(m_CounterDaysDataContext);
                }

                #endregion

                #region CounterPower

                {
                    string title = AfterSalesServiceResources.CounterPower;

                    m_CounterPowerDataContext = InstantiateParameter(title, string.Empty,
                        () => new TextBlockViewModel(title, string.Empty,
                            m_MemoryArea.CounterPower.ToString(CultureInfo.InvariantCulture)));

                    Parameters.Add(m_CounterPowerDataContext);
                }

                #endregion

                #region CounterResetWatchdog

                {
                    string title = AfterSalesServiceResources.CounterResetWatchdog;

                    m_CounterResetWatchdogDataContext = InstantiateParameter(title, string.Empty,
                        () => new TextBlockViewModel(title, string.Empty,
                            m_MemoryArea.CounterResetWatchdog.ToString(CultureInfo.InvariantCulture)));

                    Parameters.Add(m_CounterResetWatchdogDataContext);
                }

                #endregion

                #region CounterManagerBufferOverflow

                {
                    string title = AfterSalesServiceResources.CounterManagerBufferOverflow;

                    m_CounterManagerBufferOverflowDataContext = InstantiateParameter(title, string.Empty,
                        () => new TextBlockViewModel(title, string.Empty,
                            m_MemoryArea.CounterManagerBufferOverflow.ToString(CultureInfo.InvariantCulture)));

                    Parameters.Add(m_CounterManagerBufferOverflowDataContext);
                }

                #endregion

                #region CounterResetTranscap

                {
                    string title = AfterSalesServiceResources.CounterResetTranscap;

                    m_CounterResetTranscapDataContext = InstantiateParameter(title, string.Empty,
                        () => new TextBlockViewModel(title, string.Empty,
                            m_MemoryArea.CounterResetTranscap.ToString(CultureInfo.InvariantCulture)));

                    Parameters.Add(m_CounterResetTranscapDataContext);
                }

                #endregion

                #region CounterResetAtmel

                {
                    string title = AfterSalesServiceResources.CounterResetAtmel;

                    m_CounterResetAtmelDataContext = InstantiateParameter(title, string.Empty,
                        () => new TextBlockViewModel(title, string.Empty,
                            m_MemoryArea.CounterResetAtmel.ToString(CultureInfo.InvariantCulture)));

                    Parameters.Add(m_CounterResetAtmelDataContext);
                }

                #endregion

                #region CounterResetPic

                {
                    string title = AfterSalesServiceResources.CounterResetPic;

                    m_CounterResetPicDataContext = InstantiateParameter(title, string.Empty,
                        () => new TextBlockViewModel(title, string.Empty,
                            m_MemoryArea.CounterResetPic.ToString(CultureInfo.InvariantCulture)));

                    Parameters.Add(m_CounterResetPicDataContext);
                }

                #endregion

                #region CounterFirmwareUpdateOk

                {
                    string title = AfterSalesServiceResources.CounterFirmwareUpdateOk;

                    m_CounterFirmwareUpdateOkDataContext = InstantiateParameter(title, string.Empty,
                        () => new TextBlockViewModel(title, string.Empty,
                            m_MemoryArea.CounterFirmwareUpdateOk.ToString(CultureInfo.InvariantCulture)));

                    Parameters.Add(m_CounterFirmwareUpdateOkDataContext);
                }

                #endregion

                #region CounterFirmwareUpdateKo

                {
                    string title = AfterSalesServiceResources.CounterFirmwareUpdateKo;

                    // Last counter; like the others it gets an empty description, which
                    // UpdateTitlesAndDescriptions also keeps.
                    m_CounterFirmwareUpdateKoDataContext = InstantiateParameter(title, string.Empty,
                        () => new TextBlockViewModel(title, string.Empty,
                            m_MemoryArea.CounterFirmwareUpdateKo.ToString(CultureInfo.InvariantCulture)));

                    Parameters.Add(m_CounterFirmwareUpdateKoDataContext);
                }

                #endregion

                // Runs once after all nine items exist, so it enables or disables every one of
                // them.
                SetConnectionMode();
            }
            else
            {
                // No area means no card, and Parameters is left unchanged.
                LoadingMemoryArea = LoadingDevice.CardNoSet;
            }
        }

        /// <summary>
        /// Called only from Initialize, so the enabled state reflects the connection at that
        /// moment. Example: connected but partially loaded gives isLoaded false, and every item,
        /// including any error item, is disabled.
        /// </summary>
        private void SetConnectionMode()
        {
            var isConnectionMode = IsConnectedMode;
            var isLoaded = m_MemoryArea != null && m_MemoryArea.Loaded;

            // ToList makes a List copy because IList has no ForEach.
            Parameters.ToList().ForEach(x => { x.IsEnabled = isConnectionMode && isLoaded; });
        }

        /// <summary>
        /// Call at each culture changed comes from global event
        /// </summary>
        /// <param name="cultureInfo">Selected culture</param>
        protected override void OnCultureInfoChangedEvent(System.Globalization.CultureInfo cultureInfo)
        {
            // Only the titles are refreshed; the counter values are not formatted again, because
            // they do not depend on the culture.
            UpdateLocalization();
        }

        private void UpdateLocalization()
        {
            UpdateTitlesAndDescriptions();
        }

        /// <summary>
        /// Re-reads each title from the resources for the new culture; fields that are still null
        /// before Initialize are skipped by UpdateDefaultsLabels.
        /// </summary>
        private void UpdateTitlesAndDescriptions()
        {
            UpdateDefaultsLabels(m_CounterDaysDataContext,
                AfterSalesServiceResources.CounterDays, string.Empty);

            UpdateDefaultsLabels(m_CounterPowerDataContext,
                AfterSalesServiceResources.CounterPower, string.Empty);

            UpdateDefaultsLabels(m_CounterResetWatchdogDataContext,
                AfterSalesServiceResources.CounterResetWatchdog, string.Empty);

            UpdateDefaultsLabels(m_CounterManagerBufferOverflowDataContext,
                AfterSalesServiceResources.CounterManagerBufferOverflow, string.Empty);

            UpdateDefaultsLabels(m_CounterResetTranscapDataContext,
                AfterSalesServiceResources.CounterResetTranscap, string.Empty);

            UpdateDefaultsLabels(m_CounterResetAtmelDataContext,
                AfterSalesServiceResources.CounterResetAtmel, string.Empty);

            UpdateDefaultsLabels(m_CounterResetPicDataContext,
                AfterSalesServiceResources.CounterResetPic, string.Empty);

            UpdateDefaultsLabels(m_CounterFirmwareUpdateOkDataContext,
                AfterSalesServiceResources.CounterFirmwareUpdateOk, string.Empty);

            UpdateDefaultsLabels(m_CounterFirmwareUpdateKoDataContext,
                AfterSalesServiceResources.CounterFirmwareUpdateKo, string.Empty);
        }

        /// <summary>
        /// The base call runs first and stops culture events, so no relabeling runs while the
        /// fields are being cleared.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (Parameters != null)
            {
                // Each non-null item is cleaned up through a copy of the list before the
                // collection reference is dropped.
                Parameters.ToList().ForEach(x =>
                {
                    if (x != null)
                        x.Cleanup();
                });

                Parameters = null;
            }

            // The fields still point to the same items that were just cleaned up, so they are
            // cleared as well.
            m_CounterDaysDataContext = null;
            m_CounterPowerDataContext = null;
            m_CounterResetWatchdogDataContext = null;
            m_CounterManagerBufferOverflowDataContext = null;
            m_CounterResetTranscapDataContext = null;
            m_CounterResetAtmelDataContext = null;
            m_CounterResetPicDataContext = null;
            m_CounterFirmwareUpdateOkDataContext = null;
            m_CounterFirmwareUpdateKoDataContext = null;
            m_MemoryArea = null;
        }

        #endregion
    }
}
