/*
 * Shows the alarm system's after-sales counters as a list of read-only rows. Initialize takes a
 * memory area and sets the loading state from it. It then builds nine rows, one per counter, each
 * holding that counter's value as text, and appends them to Parameters in a fixed order. The rows
 * are enabled only while the base reports connected mode and the area is loaded. A culture change
 * reapplies the localized titles through the per-counter fields, so each row is kept in its own
 * field as well as in the list. Cleanup releases the rows and drops every reference.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Localization;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.AlarmSystem
{
    /// <summary>
    /// El view model de AfterSalesServiceAlarmSystem
    /// </summary>
    public class AfterSalesServiceAlarmSystemViewModel : CommonMemoryAreaViewModel
    {
        #region Private declarations
        /// <summary>
        /// Each row is kept in its own field as well as in Parameters so that
        /// UpdateTitlesAndDescriptions can reach it directly when the culture changes. All nine
        /// stay null until Initialize runs with a non-null area.
        /// </summary>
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
        /// Source of every counter value. The row factories read counters through this field, and
        /// SetConnectionMode reads its Loaded flag.
        /// </summary>
        private MemoryAreaAlarmSystemAfterSalesService107Bo m_MemoryArea;
        #endregion

        #region Public properties
        /// <summary>
        /// Rows in the order Initialize adds them: days, power, the reset and buffer overflow
        /// counters, then firmware update ok and ko. Cleanup sets this to null rather than emptying
        /// it.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
        #endregion

        #region Constructor & destructor
        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="AfterSalesServiceAlarmSystemViewModel"/>.
        /// </summary>
        public AfterSalesServiceAlarmSystemViewModel(ICommunicationService communicationService)
            : base(communicationService)
        {
            // An observable collection raises collection-changed notifications, so rows added
            // later by Initialize reach a bound list without the property itself being replaced.
            this.Parameters = new System.Collections.ObjectModel.ObservableCollection<BaseConfigurationParameterViewModel>();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Permite inicializar el view model con un area de memoria.
        /// </summary>
        /// <param name="memoryArea">El area de memoria.</param>
        public void Initialize(MemoryAreaAlarmSystemAfterSalesService107Bo memoryArea)
        {
            // The field is assigned before the null check, so passing null also drops any area set
            // by an earlier call.
            this.m_MemoryArea = memoryArea;

            if (this.m_MemoryArea == null)
            {
                // With no area no rows are built and SetConnectionMode is skipped, so Parameters
                // keeps whatever it already held, which is empty on a new instance.
                this.LoadingMemoryArea = LoadingDevice.CardNoSet;
                return;
            }

            // A memory area that is present but not yet read from the device shows as not loaded
            // rather than ready. The counter rows are still built from its current values.
            this.LoadingMemoryArea = m_MemoryArea.Loaded ? LoadingDevice.Loaded : LoadingDevice.NotLoaded;

            #region Counter days
            // Every counter below follows the same pattern: a title from the resources, an empty
            // description, and a factory that produces a text block. That text block holds the
            // counter formatted with the invariant culture, so the digits do not change with the
            // UI language. The factory reads the counter through the m_MemoryArea field rather
            // than a local copy.
            var title = AfterSalesServiceResources.CounterDays;
            this.m_CounterDaysDataContext = InstantiateParameter(title, string.Empty,
                () => new TextBlockViewModel(title, string.Empty,
                    m_MemoryArea.CounterDays.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            // Rows are appended without clearing Parameters first, so calling Initialize again on
            // the same instance adds a further nine rows after the existing ones.
            Parameters.Add(this.m_CounterDaysDataContext);
            #endregion

            #region Counter power
            title = AfterSalesServiceResources.CounterPower;
            this.m_CounterPowerDataContext = InstantiateParameter(title, string.Empty,
                () => new TextBlockViewModel(title, string.Empty,
                    m_MemoryArea.CounterPower.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            Parameters.Add(this.m_CounterPowerDataContext);
            #endregion

            #region Counter reset watchdog
            title = AfterSalesServiceResources.CounterResetWatchdog;
            this.m_CounterResetWatchdogDataContext = InstantiateParameter(title, string.Empty,
                () => new TextBlockViewModel(title, string.Empty,
                    m_MemoryArea.CounterResetWatchdog.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            Parameters.Add(this.m_CounterResetWatchdogDataContext);
            #endregion

            #region Counter Manager buffer overflow
            title = AfterSalesServiceResources.CounterManagerBufferOverflow;
            this.m_CounterManagerBufferOverflowDataContext = InstantiateParameter(title, string.Empty,
                () => new TextBlockViewModel(title, string.Empty,
                    m_MemoryArea.CounterManagerBufferOverflow.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            Parameters.Add(this.m_CounterManagerBufferOverflowDataContext);
            #endregion

            #region Counter reset transcap
            title = AfterSalesServiceResources.CounterResetTranscap;
            this.m_CounterResetTranscapDataContext = InstantiateParameter(title, string.Empty,
                () => new TextBlockViewModel(title, string.Empty,
                    m_MemoryArea.CounterResetTranscap.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            Parameters.Add(this.m_CounterResetTranscapDataContext);
            #endregion

            #region Counter reset atmel
            title = AfterSalesServiceResources.CounterResetAtmel;
            this.m_CounterResetAtmelDataContext = InstantiateParameter(title, string.Empty,
                () => new TextBlockViewModel(title, string.Empty,
                    m_MemoryArea.CounterResetAtmel.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            Parameters.Add(this.m_CounterResetAtmelDataContext);
            #endregion

            #region Counter reset pic
            title = AfterSalesServiceResources.CounterResetPic;
            this.m_CounterResetPicDataContext = InstantiateParameter(title, string.Empty,
                () => new TextBlockViewModel(title, string.Empty,
                    m_MemoryArea.CounterResetPic.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            Parameters.Add(this.m_CounterResetPicDataContext);
            #endregion

            #region Counter firmware update ok
            title = AfterSalesServiceResources.CounterFirmwareUpdateOk;
            this.m_CounterFirmwareUpdateOkDataContext = InstantiateParameter(title, string.Empty,
                () => new TextBlockViewModel(title, string.Empty,
                    m_MemoryArea.CounterFirmwareUpdateOk.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            Parameters.Add(this.m_CounterFirmwareUpdateOkDataContext);
            #endregion

            #region Counter firmwaee update ko
            title = AfterSalesServiceResources.CounterFirmwareUpdateKo;
            this.m_CounterFirmwareUpdateKoDataContext = InstantiateParameter(title, string.Empty,
                () => new TextBlockViewModel(title, string.Empty,
                    m_MemoryArea.CounterFirmwareUpdateKo.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            Parameters.Add(this.m_CounterFirmwareUpdateKoDataContext);
            #endregion

            // Runs only after all nine rows exist, because it enables or disables just the rows
            // already present in Parameters.
            SetConnectionMode();
        }
        #endregion

        #region Internal logic
        /// <summary>
        /// Permite configurar el modo de conexión.
        /// </summary>
        private void SetConnectionMode()
        {
            var isConnectionMode = IsConnectedMode;
            // A missing area counts as not loaded, so the rows end up disabled.
            var isLoaded = this.m_MemoryArea != null ? this.m_MemoryArea.Loaded : false;

            // Rows are enabled only when both flags are true. For example, connected mode with an
            // area whose Loaded is false leaves all nine rows disabled. ToList is needed because
            // IList has no ForEach of its own.
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode && isLoaded);
        }

        /// <summary>
        /// Permite ejecutar la localización de la interfaz.
        /// </summary>
        /// <param name="cultureInfo">Idioma a aplicar.</param>
        protected override void OnCultureInfoChangedEvent(System.Globalization.CultureInfo cultureInfo)
        {
            // Only the titles depend on the culture here. Counter values were formatted with the
            // invariant culture and are left untouched.
            UpdateLocalization();
        }

        /// <summary>
        /// Permite actualizar la localización de la interfaz de usuario.
        /// </summary>
        private void UpdateLocalization()
        {
            UpdateTitlesAndDescriptions();
        }

        /// <summary>
        /// Permite actualizar los titulos y descripciones de los items.
        /// </summary>
        private void UpdateTitlesAndDescriptions()
        {
            // Descriptions are reset to empty, matching what Initialize passed when the rows were
            // built.
            UpdateDefaultsLabels(this.m_CounterDaysDataContext, AfterSalesServiceResources.CounterDays, string.Empty);
            UpdateDefaultsLabels(this.m_CounterPowerDataContext, AfterSalesServiceResources.CounterPower, string.Empty);
            UpdateDefaultsLabels(this.m_CounterResetWatchdogDataContext, AfterSalesServiceResources.CounterResetWatchdog, string.Empty);
            UpdateDefaultsLabels(this.m_CounterManagerBufferOverflowDataContext, AfterSalesServiceResources.CounterManagerBufferOverflow, string.Empty);
            UpdateDefaultsLabels(this.m_CounterResetTranscapDataContext, AfterSalesServiceResources.CounterResetTranscap, string.Empty);
            UpdateDefaultsLabels(this.m_CounterResetAtmelDataContext, AfterSalesServiceResources.CounterResetAtmel, string.Empty);
            UpdateDefaultsLabels(this.m_CounterResetPicDataContext, AfterSalesServiceResources.CounterResetPic, string.Empty);
            UpdateDefaultsLabels(this.m_CounterFirmwareUpdateOkDataContext, AfterSalesServiceResources.CounterFirmwareUpdateOk, string.Empty);
            UpdateDefaultsLabels(this.m_CounterFirmwareUpdateKoDataContext, AfterSalesServiceResources.CounterFirmwareUpdateKo, string.Empty);
        }
        #endregion

        #region Cleanup
        /// <summary>
        /// Metodo para el cleanup
        /// </summary>
        public override void Cleanup()
        {
            // The base class is cleaned first, then the rows it displays.
            base.Cleanup();

            if (this.Parameters != null)
            {
                // ToList iterates a copy, and null entries are skipped so that a missing row does
                // not stop the remaining rows from being cleaned.
                this.Parameters.ToList().ForEach(x =>
                {
                    if (x != null)
                    {
                        x.Cleanup();
                    }
                });
                this.Parameters = null;
            }

            // These fields point to the same rows just cleaned through Parameters, so they are
            // only cleared here and not cleaned a second time.
            this.m_CounterDaysDataContext = null;
            this.m_CounterPowerDataContext = null;
            this.m_CounterResetWatchdogDataContext = null;
            this.m_CounterManagerBufferOverflowDataContext = null;
            this.m_CounterResetTranscapDataContext = null;
            this.m_CounterResetAtmelDataContext = null;
            this.m_CounterResetPicDataContext = null;
            this.m_CounterFirmwareUpdateOkDataContext = null;
            this.m_CounterFirmwareUpdateKoDataContext = null;
            this.m_MemoryArea = null;
        }
        #endregion
    }
}
