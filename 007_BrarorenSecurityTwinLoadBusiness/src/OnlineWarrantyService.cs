using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.OnlineWarranty;
using log4net;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    /// <summary>
    /// Exports the warranty request file of the online program: the serial number and the
    /// commercial reference of every device of the configuration loaded.
    /// </summary>
    public class OnlineWarrantyService : IOnlineWarrantyService
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

        /// <summary>
        /// The configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Initializes a new instance of the class <see cref="OnlineWarrantyService"/>.
        /// </summary>
        /// <param name="configurationService">The configuration service.</param>
        public OnlineWarrantyService(IConfigurationService configurationService)
        {
            if (configurationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;
        }

        /// <summary>
        /// Exports the warranty request file of the devices of the configuration loaded.
        /// </summary>
        /// <param name="fileName">The path of the file to export.</param>
        /// <exception cref="ArgumentNullException">The parameter 'fileName' is null</exception>
        public void ExportOnlineWarrantyFile(string fileName)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - ExportOnlineWarrantyFile called.");

            if (fileName == null)
            {
                string message = this.GetType().Name + " - Method ExportOnlineWarrantyFile - The parameter 'fileName' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
            }

            OnlineWarrantyInstallationXmlBo installation = new OnlineWarrantyInstallationXmlBo()
            {
                Item = new OnlineWarrantyDevicesXmlBo()
                {
                    Device = (m_ConfigurationService.GetDevices() ?? Enumerable.Empty<Services.ServicesContract.BusinessObject.DeviceBo>())
                        .Where(d => d != null)
                        .Select(d => new OnlineWarrantyDeviceXmlBo() { SerialNumber = m_ConfigurationService.GetSerialNumberDisplayed(d.SerialNumber), RefCom = d.RefCom })
                        .ToArray()
                }
            };

            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);

            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(OnlineWarrantyInstallationXmlBo)).Serialize(stream, installation, namespaces);
            }

            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - ExportOnlineWarrantyFile exported " + installation.Item.Device.Length + " devices.");
        }
    }
}
