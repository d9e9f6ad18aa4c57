/*
 * Defines the root object that XmlSerializer reads and writes for the database import/export file.
 * In XML it becomes a DatabaseElement element in the given namespace. It holds one parameterSoft
 * element, one installer element and eight arrays of flat records: clients, devices,
 * installations, installationRContacts, memoryAreas, commandChannels, commandDevices and cameras.
 * The records are listed side by side rather than nested inside one another. The shown record
 * types link to each other through Guid values, such as InstallationId or DeviceId, instead. Every
 * member is a plain get/set pair with no checks, so completeness and consistency are left to the
 * code that fills or reads it.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase
{
    /// <summary>
    /// Unlike the record classes it contains, this class carries XmlRoot, so it is the type to give
    /// XmlSerializer for a whole file. IsNullable=false means a null root is not written as an
    /// xsi:nil element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.braroren.com/tl/database")]
    [System.Xml.Serialization.XmlRootAttribute("DatabaseElement", Namespace = "http://www.braroren.com/tl/database", IsNullable = false)]
    public class DatabaseCatalogXmlDatabaseBo
    {

        private ParameterSoftXmlDatabaseBo m_ParameterSoftField;

        private ContactXmlDatabaseBo m_InstallerField;

        private ContactXmlDatabaseBo[] m_ClientsField;

        private DeviceXmlDatabaseBo[] m_DevicesField;

        private InstallationXmlDatabaseBo[] m_InstallationsField;

        private InstallationRContactXmlDatabaseBo[] m_InstallationRContactsField;

        private MemoryAreaXmlDatabaseBo[] m_MemoryAreasField;

        private CommandChannelXmlDatabaseBo[] m_CommandChannelsField;

        private CommandDeviceXmlDatabaseBo[] m_CommandDevicesField;

        private CameraXmlDatabaseBo[] m_CamerasField;

        /// <summary>
        /// These properties have lowercase names and no XmlElement override, so the names become
        /// the XML element names exactly as written; renaming a property changes the file format.
        /// </summary>
        public ParameterSoftXmlDatabaseBo parameterSoft
        {
            get
            {
                return this.m_ParameterSoftField;
            }
            set
            {
                this.m_ParameterSoftField = value;
            }
        }

        /// <summary>
        /// Uses the same ContactXmlDatabaseBo type as each entry of clients; only the element name,
        /// installer or client, tells the two roles apart.
        /// </summary>
        public ContactXmlDatabaseBo installer
        {
            get
            {
                return this.m_InstallerField;
            }
            set
            {
                this.m_InstallerField = value;
            }
        }

        /// <summary>
        /// Written as a clients wrapper element with one client child per entry. A null array
        /// leaves the wrapper out, and reading a file without it leaves this property null. An
        /// empty array writes an empty wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("client", IsNullable = false)]
        public ContactXmlDatabaseBo[] clients
        {
            get
            {
                return this.m_ClientsField;
            }
            set
            {
                this.m_ClientsField = value;
            }
        }

        /// <summary>
        /// Each device entry carries its own Id attribute and an InstallationId value. Links to
        /// installations come from those Guids, not from an entry's position in this array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("device", IsNullable = false)]
        public DeviceXmlDatabaseBo[] devices
        {
            get
            {
                return this.m_DevicesField;
            }
            set
            {
                this.m_DevicesField = value;
            }
        }

        /// <summary>
        /// Installation entries refer to a device through their optional DeviceId, which is only
        /// written when DeviceIdSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("installation", IsNullable = false)]
        public InstallationXmlDatabaseBo[] installations
        {
            get
            {
                return this.m_InstallationsField;
            }
            set
            {
                this.m_InstallationsField = value;
            }
        }

        /// <summary>
        /// Pairs of InstallationId and ContactId. They let one installation relate to several
        /// contacts, and one contact to several installations, without nesting either record inside
        /// the other.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("installationRContact", IsNullable = false)]
        public InstallationRContactXmlDatabaseBo[] installationRContacts
        {
            get
            {
                return this.m_InstallationRContactsField;
            }
            set
            {
                this.m_InstallationRContactsField = value;
            }
        }

        /// <summary>
        /// Each memoryArea entry points to a device by DeviceId and holds its raw content as base64
        /// text.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("memoryArea", IsNullable = false)]
        public MemoryAreaXmlDatabaseBo[] memoryAreas
        {
            get
            {
                return this.m_MemoryAreasField;
            }
            set
            {
                this.m_MemoryAreasField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("commandChannel", IsNullable = false)]
        public CommandChannelXmlDatabaseBo[] commandChannels
        {
            get
            {
                return this.m_CommandChannelsField;
            }
            set
            {
                this.m_CommandChannelsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("commandDevice", IsNullable = false)]
        public CommandDeviceXmlDatabaseBo[] commandDevices
        {
            get
            {
                return this.m_CommandDevicesField;
            }
            set
            {
                this.m_CommandDevicesField = value;
            }
        }

        /// <summary>
        /// Like the other arrays, a null value omits the cameras wrapper entirely on write.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("camera", IsNullable = false)]
        public CameraXmlDatabaseBo[] cameras
        {
            get
            {
                return this.m_CamerasField;
            }
            set
            {
                this.m_CamerasField = value;
            }
        }
    }
}
