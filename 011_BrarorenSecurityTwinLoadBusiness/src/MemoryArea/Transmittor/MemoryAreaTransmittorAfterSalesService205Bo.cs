using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
    /// <summary>
    /// Représente la zone mémoire d'un émetteur 200-3-012 contenant les informations de la télémaintenance SAV.
    /// </summary>
    [TypeDevice(TypeDevice.TT)]
    [Descriptor(0x0205)]  // Descripteur n° 517
    [TypeMemoryArea(TypeMemoryArea.AfterSalesService)]
    public class MemoryAreaTransmittorAfterSalesService205Bo : MemoryAreaTransmittorAfterSalesServiceBo
    {
        /// <summary>
        /// The nine counters are packed back to back as two-byte fields from 0x10 up to 0x21, with
        /// no gap between them. Each START must equal the previous START plus its LENGTH, so moving
        /// or widening one field shifts every field after it. The last field ends at offset 0x21,
        /// so the area needs at least 0x22 (34) bytes for every counter to fall inside it.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_DAYS_START = 0x10;
        /// <summary>
        /// With two bytes a counter can hold at most 65535 distinct values, which an int always
        /// holds without overflow.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_DAYS_LENGTH = 0x2;

        /// <summary>
        /// This field starts right after the days counter: 0x10 + 0x2 = 0x12.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_POWER_START = 0x12;
        private const int AFTER_SALES_SERVICE_COUNTER_POWER_LENGTH = 0x2;

        private const int AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_START = 0x14;
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_LENGTH = 0x2;

        /// <summary>
        /// This field sits between the watchdog counter (0x14) and the Transcap counter (0x18),
        /// taking bytes 0x16 and 0x17.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_MANAGER_BUFFER_OVERFLOW_START = 0x16;
        private const int AFTER_SALES_SERVICE_COUNTER_MANAGER_BUFFER_OVERFLOW_LENGTH = 0x2;

        private const int AFTER_SALES_SERVICE_COUNTER_RESET_TRANSCAP_START = 0x18;
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_TRANSCAP_LENGTH = 0x2;

        /// <summary>
        /// The Atmel and PIC reset counters are separate fields at 0x1A and 0x1C. They are not one
        /// four-byte value.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_ATMEL_START = 0x1A;
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_ATMEL_LENGTH = 0x2;

        private const int AFTER_SALES_SERVICE_COUNTER_RESET_PIC_START = 0x1C;
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_PIC_LENGTH = 0x2;

        /// <summary>
        /// The OK and KO firmware update counters are read on their own. Any total or ratio has to
        /// be computed by the caller.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_START = 0x1E;
        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_LENGTH = 0x2;

        /// <summary>
        /// This is the last field of the layout, covering bytes 0x20 and 0x21.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_START = 0x20;
        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_LENGTH = 0x2;

        /// <summary>
        /// Gets le compteur en jour de la batterie.
        /// </summary>
        /// <value>
        /// Le compteur en jour de la batterie.
        /// </value>
        public int CounterDays
        {
            // The value is decoded from the content on every access and is not cached, so it
            // always follows the current bytes of the area.
            get
            {
                // All counters go through the same reversed-order read. A new field in this layout
                // should use the same call so its byte order matches the others.
                return GetNumberFromBytesReversed
                    (
                        AFTER_SALES_SERVICE_COUNTER_DAYS_START,
                        AFTER_SALES_SERVICE_COUNTER_DAYS_LENGTH
                    );
            }
        }

        /// <summary>
        /// Gets le compteur en power de la batterie.
        /// </summary>
        /// <value>
        /// Le compteur en power de la batterie.
        /// </value>
        public int CounterPower
        {
            get
            {
                return GetNumberFromBytesReversed
                    (
                        AFTER_SALES_SERVICE_COUNTER_POWER_START,
                        AFTER_SALES_SERVICE_COUNTER_POWER_LENGTH
                    );
            }
        }

        /// <summary>
        /// Gets le compteur de Remises à zéro du watchdog.
        /// </summary>
        /// <value>
        /// Le compteur de Remises à zéro du watchdog.
        /// </value>
        public int CounterResetWatchdog
        {
            get
            {
                return GetNumberFromBytesReversed
                    (
                        AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_START,
                        AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_LENGTH
                    );
            }
        }

        /// <summary>
        /// Gets le compteur de débordement du gestionnaire de tampon.
        /// </summary>
        /// <value>
        /// Le compteur de débordement du gestionnaire de tampon.
        /// </value>
        public int CounterManagerBufferOverflow
        {
            get
            {
                return GetNumberFromBytesReversed
                    (
                        AFTER_SALES_SERVICE_COUNTER_MANAGER_BUFFER_OVERFLOW_START,
                        AFTER_SALES_SERVICE_COUNTER_MANAGER_BUFFER_OVERFLOW_LENGTH
                    );
            }
        }

        /// <summary>
        /// Gets le compteur des remises à zéro des Transcap.
        /// </summary>
        /// <value>
        /// Le compteur des remises à zéro des Transcap.
        /// </value>
        public int CounterResetTranscap
        {
            get
            {
                return GetNumberFromBytesReversed
                    (
                        AFTER_SALES_SERVICE_COUNTER_RESET_TRANSCAP_START,
                        AFTER_SALES_SERVICE_COUNTER_RESET_TRANSCAP_LENGTH
                    );
            }
        }

        /// <summary>
        /// Gets le compteur des remises à zéro Atmel.
        /// </summary>
        /// <value>
        /// Le compteur des remises à zéro Atmel.
        /// </value>
        public int CounterResetAtmel
        {
            get
            {
                return GetNumberFromBytesReversed
                    (
                        AFTER_SALES_SERVICE_COUNTER_RESET_ATMEL_START,
                        AFTER_SALES_SERVICE_COUNTER_RESET_ATMEL_LENGTH
                    );
            }
        }

        /// <summary>
        /// Gets le compteur des remises à zéro Pic.
        /// </summary>
        /// <value>
        /// Le compteur des remises à zéro Pic.
        /// </value>
        public int CounterResetPic
        {
            get
            {
                return GetNumberFromBytesReversed
                    (
                        AFTER_SALES_SERVICE_COUNTER_RESET_PIC_START,
                        AFTER_SALES_SERVICE_COUNTER_RESET_PIC_LENGTH
                    );
            }
        }

        /// <summary>
        /// Gets le compteur des mises à jour microprogramme valides.
        /// </summary>
        /// <value>
        /// Le compteur des mises à jour microprogramme valides.
        /// </value>
        public int CounterFirmwareUpdateOk
        {
            get
            {
                return GetNumberFromBytesReversed
                    (
                        AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_START,
                        AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_LENGTH
                    );
            }
        }

        /// <summary>
        /// Gets le compteur des mises à jour microprogramme invalides.
        /// </summary>
        /// <value>
        /// Le compteur des mises à jour microprogramme invalides.
        /// </value>
        public int CounterFirmwareUpdateKo
        {
            get
            {
                // This reads the final two bytes of the counter block. A shorter content array
                // makes this field the first to fall outside the area.
                return GetNumberFromBytesReversed
                    (
                        AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_START,
                        AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_LENGTH
                    );
            }
        }

        /// <param name="content">Le contenu de la zone mémoire.</param>
        public MemoryAreaTransmittorAfterSalesService205Bo(byte[] content) : base(content) { }

        /// <param name="memoryArea">La zone mémoire.</param>
        public MemoryAreaTransmittorAfterSalesService205Bo(MemoryAreaBo memoryArea) : base(memoryArea) { }

        /// <param name="parameters">Les paramètres.</param>
        public MemoryAreaTransmittorAfterSalesService205Bo(IDictionary<string, object> parameters)
          : this(GetParameterMemoryArea(parameters)) { }
    }
}
