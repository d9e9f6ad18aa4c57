using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using log4net;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    #region VocalMessagesService

    /// <summary>
    /// VocalMessagesService offers all services to transfer a vocal message.
	/// </summary>
    public class VocalMessagesService : IVocalMessagesService, ICompositeService, IDisposable
    {
        #region Fields and Properties

        /// <summary>
        /// One static logger, shared by all instances and named after the namespace.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

        /// <summary>
        /// Both areas are built with 17 bytes. The same value is also written into the area itself
        /// at offset 2.
        /// </summary>
        private const int VOCAL_MESSAGES_ASSOCIATION_AREA_SIZE = 17;
        private const int VOCAL_MESSAGES_AREA_SIZE = 17;
        /// <summary>
        /// Written into three bytes at offset 5, so it must fit in three bytes.
        /// </summary>
        private const int VOCAL_MESSAGES_ASSOCIATION_AREA_EXTENSIBLE_SIZE = 256;
        private const int VOCAL_MESSAGES_AREA_EXTENSIBLE_SIZE = 256;
        private const int VALUE_ADDR = 16;
        private const int VALUE = 0;

        /// <summary>
        /// m_CommunicationService is communication service.
        /// </summary>
        private ICommunicationService m_CommunicationService;

        /// <summary>
        /// m_ConfigurationService is configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VocalMessagesService"/> class.
        /// </summary>
        /// <param name="communicationService">communicationService is used to communicate with device</param>
        /// <param name="configurationService">configurationService is used to manage the configuration</param>
        public VocalMessagesService(
            ICommunicationService communicationService,
            IConfigurationService configurationService)
        {
            // Each dependency is checked before it is stored. A null argument throws and no
            // instance is returned.
            if (communicationService == null)
            {
                string message = this.GetType().Name + " - Constructor 'VocalMessagesService' - The parameter 'communicationService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            this.m_CommunicationService = communicationService;

            if (configurationService == null)
            {
                string message = this.GetType().Name + " - Constructor 'VocalMessagesService' - The parameter 'configurationService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            this.m_ConfigurationService = configurationService;
        }
        #endregion

        #region Methods

        /// <summary>
        /// TransferVocalMessages allows you to transfer the vocal messages 
        /// </summary>
        /// <param name="addressInova">addressInova is the address of inova</param>
        /// <param name="typeDevice">typeDevice is the type of the device</param>
        /// <returns>true if vocal messages are transferred, false if not</returns>
        public bool TransferVocalMessages(string addressInova, TypeDevice typeDevice)
        {
            // Guarded so the message string is only built when Info logging is on.
            if (m_Logger.IsInfoEnabled){
                m_Logger.Info(GetType().Name + " - TransferVocalMessages called with parameters[addressInova : " + addressInova + "][typeDevice : " + typeDevice + "].");
            }
            // Argument control
            if (addressInova == null)
            {
                string message = this.GetType().Name + " - Method TransferVocalMessages - The parameter 'addressInova' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            // Only transmittors are accepted. Any other TypeDevice throws before anything is
            // sent.
            if (typeDevice != TypeDevice.TT)
            {
                string message = this.GetType().Name + " - Method TransferVocalMessages - The parameter 'typeDevice' is not valid.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'typeDevice' is not valid", "typeDevice");
            }

            // Addres conversion
            byte[] addressReference = this.m_CommunicationService.ConvertToAddressReference(this.ConvertTransmittorAddressToAddressForVocalMessage(addressInova));


            // Load of vocal message association memory area
            bool result = this.m_ConfigurationService.SaveMemoryAreaByCommunication(addressReference, TypeMemoryArea.VocalMessagesAssociation, this.CreateTransmittorMemoryAreaVocalMessagesAssociation());

            // The vocal messages area is written only after the association area has been written
            // successfully. If the first write fails, the second is never sent.
            if (result)
            {
                // Load of vocal message memory area
                result = this.m_ConfigurationService.SaveMemoryAreaByCommunication(addressReference, TypeMemoryArea.VocalMessages, this.CreateTransmittorMemoryAreaVocalMessages());
            }
            else
            {
                string message = this.GetType().Name + " - Method TransferVocalMessages - The transfer failed.";
                m_Logger.Error(message);
            }

            // False if either write failed. A failure of the second write is not logged here.
            return result;

        }

        /// <summary>
        /// CreateTransmittorMemoryAreaVocalMessagesAssociation creates transmitter memory area vocal messages association.
        /// </summary>
        /// <returns>the array of bytes corresponding to the value of the memory area.</returns>
        private byte[] CreateTransmittorMemoryAreaVocalMessagesAssociation()
        {
            // 17-byte area. Offset 1 holds the area type, offsets 2 and 5 each take a three-byte
            // number (17 and 256), and offset 16 is set to 0. All other bytes stay zero.
            byte[] memoryArea = new byte[VOCAL_MESSAGES_ASSOCIATION_AREA_SIZE];
            MemoryAreaUtils.SetBytes(memoryArea, 1, new byte[] { (byte) TypeMemoryArea.VocalMessagesAssociation });
            MemoryAreaUtils.SetBytesFromNumber(memoryArea, 2, 3, VOCAL_MESSAGES_ASSOCIATION_AREA_SIZE);
            MemoryAreaUtils.SetBytesFromNumber(memoryArea, 5, 3, VOCAL_MESSAGES_ASSOCIATION_AREA_EXTENSIBLE_SIZE);
            // VALUE_ADDR 16 is the last index of a 17-byte array. The area size must stay above
            // 16, or this write falls outside the array.
            MemoryAreaUtils.SetBytes(memoryArea, VALUE_ADDR, new byte[] { VALUE });

            // Returns the memoryArea
            return memoryArea;
        }

        /// <summary>
        /// CreateTransmittorMemoryAreaVocalMessages creates transmitter memory area vocal messages.
        /// </summary>
        /// <returns>the array of bytes corresponding to the value of the memory area.</returns>
        private byte[] CreateTransmittorMemoryAreaVocalMessages()
        {
            // Same layout as the association area, with the VocalMessages type at offset 1.
            byte[] memoryArea = new byte[VOCAL_MESSAGES_AREA_SIZE];
            MemoryAreaUtils.SetBytes(memoryArea, 1, new byte[] { (byte) TypeMemoryArea.VocalMessages });
            MemoryAreaUtils.SetBytesFromNumber(memoryArea, 2, 3, VOCAL_MESSAGES_AREA_SIZE);
            MemoryAreaUtils.SetBytesFromNumber(memoryArea, 5, 3, VOCAL_MESSAGES_AREA_EXTENSIBLE_SIZE);
            MemoryAreaUtils.SetBytes(memoryArea, VALUE_ADDR, new byte[] { VALUE });

            // Returns the memoryArea
            return memoryArea;
        }

        /// <summary>
        /// Turns the transmitter address into the address used for its vocal message areas. The
        /// result is what ConvertToAddressReference receives in TransferVocalMessages.
        /// </summary>
        private string ConvertTransmittorAddressToAddressForVocalMessage(string baseAddress)
        {
            if(m_Logger.IsInfoEnabled){
                m_Logger.Info(GetType().Name + " - ConvertTransmittorAdressToAddressForVocalMessage called.");
            }
            // Argument control
            if (baseAddress == null)
            {
                string message = this.GetType().Name + " - Method ConvertTransmittorAdressToAddressForVocalMessage - The parameter 'baseAddress' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("baseAddress", "The parameter 'baseAddress' is null");
            }
            // Dashes are stripped before the prefix test, so a leading dash cannot hide the first
            // digit from it.
            string baseAddressRectified = baseAddress.Replace("-", String.Empty);

            // A leading '0' or '1' becomes 'F' and the rest is kept, so "1A-2B-3C" gives "FA2B3C".
            // Any other first character is returned as is.
            if(baseAddressRectified.StartsWith("0") || baseAddressRectified.StartsWith("1"))
            {
                baseAddressRectified = "F" + baseAddressRectified.Substring(1, (baseAddressRectified.Length - 1));
            }

            return baseAddressRectified;
        }

        /// <summary>
        /// SaveVocalMessagesAndFlagMemoryArea saves the current alarm system vocal messages.
        /// </summary>
        /// <returns>true if alarm system vocal messages are saved, false if not</returns>
        public bool SaveVocalMessagesAndFlagMemoryArea()
        {
            if (m_Logger.IsInfoEnabled){
                m_Logger.Info(GetType().Name + " - SaveVocalMessagesAndFlagMemoryArea called.");
            }

            // Récupération des zone mémoires vocaux en base de données
            bool result = this.LoadCurrentAlarmSystemVocalMessagesMemoryAreas();

            // Sauvegarde du flag
            bool savingWentWell = true;
            // The flag is cleared and saved even when loading or storing the areas failed. The
            // return value carries both outcomes.
            this.m_ConfigurationService.CurrentAlarmSystem.NewVocalMessage = false;
            // The handler is attached only around SaveConfiguration. Only a failure raised during
            // that call clears savingWentWell.
            Action onSavingFailed = () => savingWentWell = false;
            m_ConfigurationService.SavingFailed += onSavingFailed;
            m_ConfigurationService.SaveConfiguration();
            // Detached so that later saves by other callers do not fire into this closure.
            m_ConfigurationService.SavingFailed -= onSavingFailed;
            
            // Returns
            return result && savingWentWell;
        }

        /// <summary>
        /// LoadCurrentAlarmSystemVocalMessagesMemoryAreas loads the current alarm system vocal messages.
        /// </summary>
        /// <returns>true if alarm system vocal messages memory areas are load, false if not</returns>
        private bool LoadCurrentAlarmSystemVocalMessagesMemoryAreas()
        {
            if (m_Logger.IsInfoEnabled){
                m_Logger.Info(GetType().Name + " - LoadCurrentAlarmSystemVocalMessagesMemoryAreas called.");
            }
            bool result = false; 

            // Read before the state check, so this cast runs even when the panel is not reachable.
            string addressInova = ((DeviceBo)this.m_ConfigurationService.CurrentAlarmSystem).AddressInova;
            // Areas are read only when the link is Connected. Otherwise nothing is read
            // and false is returned, with no exception.
            if (m_CommunicationService.State == CommunicationState.Connected)
            {
                byte[] vocalMessagesArea;
                byte[] vocalMessagesAssociationArea;

                // These exception types are wrapped in VocalMessagesServiceException. Any other
                // exception propagates unwrapped.
                try
                {
                    // Address Inova reference conversion
                    byte[] addressReference = m_CommunicationService.ConvertToAddressReference(addressInova);
                    // Load of vocal messages memory areas
                    vocalMessagesArea = this.m_ConfigurationService.LoadMemoryAreaByCommunication(addressReference, TypeMemoryArea.VocalMessages);
                    // Reads the vocal messages area first and the association area second, the
                    // reverse of the write order in TransferVocalMessages.
                    vocalMessagesAssociationArea = this.m_ConfigurationService.LoadMemoryAreaByCommunication(addressReference, TypeMemoryArea.VocalMessagesAssociation);
                    
                }
                catch (ArgumentNullException ex)
                {
                    string message = this.GetType().Name + " - Method LoadCurrentAlarmSystemVocalMessagesMemoryAreas - An argument null exception occurs: " + ex.Message;
                    m_Logger.Error(message);
                    throw new VocalMessagesServiceException(message, ex);
                }
                catch (Business.Services.ServicesContract.Exception.MemoryAreaOutOfBoundsException ex)
                {
                    string message = this.GetType().Name + " - Method LoadCurrentAlarmSystemVocalMessagesMemoryAreas - A memory area out of bounds exception occurs.";
                    m_Logger.Error(message);
                    throw new VocalMessagesServiceException(message, ex);
                }
                catch (Business.Services.ServicesContract.Exception.MemoryAreaException ex)
                {
                    string message = this.GetType().Name + " - Method LoadCurrentAlarmSystemVocalMessagesMemoryAreas - A memory area exception occurs.";
                    m_Logger.Error(message);
                    throw new VocalMessagesServiceException(message, ex);
                }
                catch (MemoryAreaFactoryServiceException ex)
                {
                    string message = this.GetType().Name + " - Method LoadCurrentAlarmSystemVocalMessagesMemoryAreas - A memory area factory service exception occurs.";
                    m_Logger.Error(message);
                    throw new VocalMessagesServiceException(message, ex);
                }

                // Both areas must be present. If either is null, nothing is stored and false is
                // returned.
                if (vocalMessagesArea != null
                && vocalMessagesAssociationArea != null)
                {
                    // Each area type is added once. Dictionary.Add throws on a duplicate key.
                    IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreaListBO = new Dictionary<TypeMemoryArea, MemoryAreaBo>();
                    memoryAreaListBO.Add(new KeyValuePair<TypeMemoryArea, MemoryAreaBo>(TypeMemoryArea.VocalMessages, new MemoryAreaBo(vocalMessagesArea)));
                    memoryAreaListBO.Add(new KeyValuePair<TypeMemoryArea, MemoryAreaBo>(TypeMemoryArea.VocalMessagesAssociation, new MemoryAreaBo(vocalMessagesAssociationArea)));

                    result = this.m_ConfigurationService.SaveDeviceInDatabase((DeviceBo)this.m_ConfigurationService.CurrentAlarmSystem, memoryAreaListBO);
                }
                else
                {
                    string message = this.GetType().Name + " - Method LoadCurrentAlarmSystemVocalMessagesMemoryAreas - The arrays were not initialized properly.";
                    m_Logger.Error(message);
                }
            }
            return result;
        }
        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Not read outside Dispose(bool).
        /// </summary>
        private bool m_Disposed = false;

        /// <summary>
        /// Dispose all used resources
        /// </summary>
        /// <see cref="http://msdn.microsoft.com/fr-fr/library/b1yfkh5e(VS.71).aspx">See Microsoft documentation</see>
        public void Dispose()
        {
            // The class holds nothing to release. Dispose only records that it was called.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose all used resources
        /// </summary>
        /// <remarks>
        /// If the object has already been disposed, does nothing.
        /// </remarks>
        /// <see cref="http://msdn.microsoft.com/fr-fr/library/b1yfkh5e(VS.71).aspx">See Microsoft documentation</see>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!m_Disposed)
            {
            }
            // Set on every call, including repeated ones.
            m_Disposed = true;
        }
        #endregion
    }
    #endregion
}
