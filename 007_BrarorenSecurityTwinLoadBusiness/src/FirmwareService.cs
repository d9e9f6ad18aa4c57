namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    using System;

    using log4net;

    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Enumeration;

    /// <summary>
    /// Writes a firmware image to one device memory area through the configuration service. The
    /// class holds no state beyond its two services.
    /// </summary>
    public class FirmwareService : IFirmwareService
    {
        /// <summary>
        /// The memory zone size for videomode in bytes.
        /// </summary>
        private const int VIDEO_ZONE_SIZE = 511760;

        private ICommunicationService m_CommunicationService;
        private IConfigurationService m_ConfigurationService;

        private bool m_Disposed;

        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

        /// <summary>
        /// Create an instance of FirmwareService from the specified parameters.
        /// </summary>
        /// <param name="communicationService">The communication service.</param>
        /// <param name="configurationService">The configuration service.</param>
        public FirmwareService(ICommunicationService communicationService, IConfigurationService configurationService)
        {
            if (communicationService == null)
            {
                String message = this.GetType().Name + " - Constructor - The parameter 'communicationService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            if (configurationService == null)
            {
                String message = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_CommunicationService = communicationService;
            m_ConfigurationService = configurationService;
        }

        /// <summary>
        /// Updates a firmware of a device.
        /// </summary>
        /// <param name="addressInova">The Inova address of the device.</param>
        /// <param name="typeDevice">The type of the device.</param>
        /// <param name="typeFirmware">The type of the firmware.</param>
        /// <param name="data">The data used to update the firmware.</param>
        /// <returns>Returns true if the firmware has been udpated, false otherwise.</returns>
        public Boolean UpdateFirmware(String addressInova, TypeDevice typeDevice, TypeFirmware typeFirmware, Byte[] data)
        {
            if (m_Logger.IsInfoEnabled)
            {
                // The whole image is logged as hex only when Info is enabled.
                // BitConverter.ToString writes three characters per byte less one, so a 1000-byte
                // image logs 2999 characters.
                m_Logger.Info(this.GetType().Name + " - UpdateFirmware called with parameters[addressInova : " + addressInova + "][typeDevice : " + typeDevice + "][typeFirmware : " + typeFirmware + "][data : " + ((data != null) ? BitConverter.ToString(data) : String.Empty) + "].");
            }

            if (addressInova == null)
            {
                String message = this.GetType().Name + " - Method UpdateFirmware - The parameter 'addressInova' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            if (data == null)
            {
                String message = this.GetType().Name + " - Method UpdateFirmware - The parameter 'data' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("data", "The parameter 'data' is null");
            }
            // An empty image is rejected after the null check, so both cases report their own
            // message.
            if (data.Length == 0)
            {
                String message = this.GetType().Name + " - Method UpdateFirmware - The parameter 'data' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'data' is empty", "data");
            }
            // Unknown is rejected here. Any other value that GetTypeMemoryArea does not list
            // maps to TypeMemoryArea.Unknown and is still sent.
            if (typeFirmware == TypeFirmware.Unknown)
            {
                String message = this.GetType().Name + " - Constructor - The parameter 'typeFirmware' is not valid.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'typeFirmware' is not valid", "typeFirmware");
            }

            // The address is turned into a device reference before writing. The result is whatever
            // the configuration service returns.
            return m_ConfigurationService.SaveMemoryAreaByCommunication(m_CommunicationService.ConvertToAddressReference(addressInova), GetTypeMemoryArea(typeDevice, typeFirmware), data);
        }

        private TypeMemoryArea GetTypeMemoryArea(TypeDevice typeDevice, TypeFirmware typeFirmware)
        {
            // Principal and KERNEL depend on the device type: a plug (the transmission module) has
            // its own principal area, IPLINE its own kernel area, every other device the module kernel
            // area. Radio, Video, PRODUCT and PRODUCT_KERNEL ignore the device type.
            switch (typeFirmware)
            {
                case TypeFirmware.Principal:
                    return typeDevice == TypeDevice.Plug ? TypeMemoryArea.FirmwarePincipalPlug : TypeMemoryArea.FirmwarePrincipal;
                case TypeFirmware.Radio:
                    return TypeMemoryArea.FirmwareRadio;
                case TypeFirmware.Video:
                    return TypeMemoryArea.FirmwareVideo;
                case TypeFirmware.KERNEL:
                    if (typeDevice == TypeDevice.IPLINE)
                    {
                        return TypeMemoryArea.IplineKernel;
                    }
                    else
                    {
                        return TypeMemoryArea.ModuleKernel;
                    }
                case TypeFirmware.PRODUCT:
                    return TypeMemoryArea.ModuleProduct;
                case TypeFirmware.PRODUCT_KERNEL:
                    return TypeMemoryArea.ProductKernel;
                default:
                    return TypeMemoryArea.Unknown;
            }
        }


        #region IDisposable Members

        /// <summary>
        /// Impletents dispose on the current instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the data contained in the current instance.
        /// </summary>
        /// <param name="disposing">Indicates if the dispose must be done.</param>
        private void Dispose(bool disposing)
        {
            // No event handlers are held, so dispose has nothing to release beyond setting the
            // flag.
            if (!m_Disposed)
            {
                if (disposing)
                {
                    // Dispose resources used by the current instance.
                }
            }

            m_Disposed = true;
        }

        #endregion
    }
}
