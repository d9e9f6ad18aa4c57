namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    using System.Collections.Generic;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

    /// <summary>
    /// Objet métier de la zone mémoire des services après vente de la centrale d'alarme - base 107
    /// </summary>
    [Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.TypeDeviceAttribute(TypeDevice.AlarmSystem)]
    [Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.DescriptorAttribute(263)]
    [Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.TypeMemoryAreaAttribute(TypeMemoryArea.AfterSalesService)]
    public class MemoryAreaAlarmSystemAfterSalesService107Bo : Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.MemoryAreaAlarmSystemAfterSalesServiceBo
    {
        #region Adresse

        /// <summary>
        /// Adresse de début du compteur de jours du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_DAYS_START = 16;

        /// <summary>
        /// Longueur du compteur de jours du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_DAYS_LENGTH = 2;

        /// <summary>
        /// Adresse de début du compteur de réinitialisation après chute d'alime du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_POWER_START = 18;

        /// <summary>
        /// Longueur du compteur de réinitialisation après chute d'alime du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_POWER_LENGTH = 2;

        /// <summary>
        /// Adresse de début du compteur de réinitialisation après watchdog du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_START = 20;

        /// <summary>
        /// Longueur du compteur de réinitialisation après watchdog du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_LENGTH = 2;

        /// <summary>
        /// Adresse de début du compteur de débordement du buffer du service manager du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_MANAGER_BUFFER_OVERFLOW_START = 22;

        /// <summary>
        /// Longueur du compteur de débordement du buffer du service manager du service après vente 
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_MANAGER_BUFFER_OVERFLOW_LENGTH = 2;

        /// <summary>
        /// Adresse de début du compteur de réinitialisation du transcap du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_TRANSCAP_START = 24;

        /// <summary>
        /// Longueur du compteur de réinitialisation du transcap du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_TRANSCAP_LENGTH = 2;

        /// <summary>
        /// Adresse de début du compteur de réinitialisation du atmel du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_ATMEL_START = 26;

        /// <summary>
        /// Longueur du compteur de réinitialisation du atmel du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_ATMEL_LENGTH = 2;

        /// <summary>
        /// Adresse de début du compteur de réinitialisation du pic du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_PIC_START = 28;

        /// <summary>
        /// Longueur du compteur de réinitialisation du pic du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_PIC_LENGTH = 2;

        /// <summary>
        /// Adresse de début du compteur de mise à jour du firmware avec succés du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_START = 30;

        /// <summary>
        /// Longueur du compteur de mise à jour du firmware avec succés du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_LENGTH = 2;

        /// <summary>
        /// Adresse de début du compteur de mise à jour du firmware avec échec du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_START = 32;

        /// <summary>
        /// Longueur du compteur de mise à jour du firmware avec échec du service après vente
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_LENGTH = 2;

        #endregion Adresse

        #region Accesseurs
        /// <summary>
        /// Compteur de jours du service après vente
        /// </summary>
        public int CounterDays
        {
            // All counters here are read only views of the content; nothing in this class writes
            // them back.
            get
            {
                // Days counter: two bytes from address 16, put together in reversed byte order by
                // GetNumberFromBytesReversed. If that order puts the lower address in the low
                // byte, bytes 0x2C, 0x01 give 300 days. Two bytes cap the value at 65535.
                return this.GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_DAYS_START, AFTER_SALES_SERVICE_COUNTER_DAYS_LENGTH);
            }
        }

        /// <summary>
        /// Compteur de réinitialisation après chute d'alime du service après vente
        /// </summary>
        public int CounterPower
        {
            // As with the other counters, the value is read again from the content on every access
            // and is not cached.
            get
            {
                // Resets after a power loss: two bytes at 18 and 19, decoded the same way as the
                // days counter.
                return this.GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_POWER_START, AFTER_SALES_SERVICE_COUNTER_POWER_LENGTH);
            }
        }

        /// <summary>
        /// Compteur de réinitialisation après watchdog du service après vente
        /// </summary>
        public int CounterResetWatchdog
        {
            get
            {
                // Resets after a watchdog: two bytes at 20 and 21. The counters sit back to back
                // from 16 to 33 with no gap, so changing one length shifts every later start
                // address.
                return this.GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_START, AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_LENGTH);
            }
        }

        /// <summary>
        /// Compteur de débordement du buffer du service manager du service après vente
        /// </summary>
        public int CounterManagerBufferOverflow
        {
            get
            {
                // Service manager buffer overflows: two bytes at 22 and 23.
                return this.GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_MANAGER_BUFFER_OVERFLOW_START, AFTER_SALES_SERVICE_COUNTER_MANAGER_BUFFER_OVERFLOW_LENGTH);
            }
        }

        /// <summary>
        /// Compteur de réinitialisation du transcap du service après vente
        /// </summary>
        public int CounterResetTranscap
        {
            get
            {
                // Transcap resets: two bytes at 24 and 25.
                return this.GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RESET_TRANSCAP_START, AFTER_SALES_SERVICE_COUNTER_RESET_TRANSCAP_LENGTH);
            }
        }

        /// <summary>
        /// Compteur de réinitialisation du atmel du service après vente
        /// </summary>
        public int CounterResetAtmel
        {
            get
            {
                // Atmel resets: two bytes at 26 and 27.
                return this.GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RESET_ATMEL_START, AFTER_SALES_SERVICE_COUNTER_RESET_ATMEL_LENGTH);
            }
        }

        /// <summary>
        /// Compteur de réinitialisation du pic du service après vente
        /// </summary>
        public int CounterResetPic
        {
            get
            {
                // Pic resets: two bytes at 28 and 29.
                return this.GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RESET_PIC_START, AFTER_SALES_SERVICE_COUNTER_RESET_PIC_LENGTH);
            }
        }

        /// <summary>
        /// Compteur de mise à jour du firmware avec succés du service après vente
        /// </summary>
        public int CounterFirmwareUpdateOk
        {
            get
            {
                // Successful firmware updates: two bytes at 30 and 31.
                return this.GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_START, AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_LENGTH);
            }
        }

        /// <summary>
        /// Compteur de mise à jour du firmware avec échec du service après vente
        /// </summary>
        public int CounterFirmwareUpdateKo
        {
            // This counter and the successful update counter are stored apart, so their sum gives
            // the number of firmware update attempts, for example 3 and 1 give 4.
            get
            {
                // Failed firmware updates: two bytes at 32 and 33, the last counter. The content
                // must hold at least 34 bytes for this read to fall inside the area.
                return this.GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_START, AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_LENGTH);
            }
        }
        #endregion Accesseurs
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="content">Contenu de la zone mémoire</param>
        public MemoryAreaAlarmSystemAfterSalesService107Bo(byte[] content) 
            : base(content)
        {
        }

        /// <summary>
        /// Constructeur par copie
        /// </summary>
        /// <param name="memoryArea">Zone mémoire du Device</param>
        public MemoryAreaAlarmSystemAfterSalesService107Bo(MemoryAreaBo memoryArea) 
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="parameters">Dictionnaire des champs de l'IHM</param>
        public MemoryAreaAlarmSystemAfterSalesService107Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {

        }
    }
}
