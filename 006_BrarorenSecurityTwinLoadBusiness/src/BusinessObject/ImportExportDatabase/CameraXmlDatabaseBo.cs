using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase
{
    /// <summary>
    /// XML record for one camera, read and written by XmlSerializer in the shared database
    /// namespace set below. Each private field backs one public property that does nothing but get
    /// or set it. Id is the only property written as an attribute; every other property becomes a
    /// child element. IdSpecified controls whether Id is written at all.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.twinload.example/tl/database")]
    public class CameraXmlDatabaseBo
    {
        #region Fields

        /// <summary>
        /// Guid members are written as standard hyphenated GUID text; if the element is missing on
        /// read, this stays Guid.Empty.
        /// </summary>
        private Guid m_InstallationIdField;

        /// <summary>
        /// String members stay null when their element is missing from the XML.
        /// </summary>
        private string m_NameField;

        private string m_LoginField;

        private string m_PasswordField;

        private string m_ManufacturerField;

        private string m_ReferenceField;

        private string m_UuidField;

        private string m_IpAddressField;

        /// <summary>
        /// If the element is missing, this defaults to 0.
        /// </summary>
        private int m_RemotePortField;

        private string m_StillImageUrlField;

        /// <summary>
        /// The streaming types are kept as raw bytes and serialized as numbers from 0 to 255;
        /// nothing in this class interprets them.
        /// </summary>
        private byte m_StillImageStreamingTypeField;

        private string m_HighDefinitionStreamingUrlField;

        private byte m_HighDefinitionStreamingTypeField;

        private string m_LowDefinitionStreamingUrlField;

        private byte m_LowDefinitionStreamingTypeField;

        /// <summary>
        /// Holds whatever array reference is assigned to it; the getter hands out that same array.
        /// </summary>
        private byte[] m_SnapshotField;

        private string m_ImageSettingsField;

        private Guid m_IdField;

        private bool m_IdFieldSpecified;

        #endregion Fields

        #region Properties

        public Guid InstallationId
        {
            get
            {
                return m_InstallationIdField;
            }
            set
            {
                m_InstallationIdField = value;
            }
        }

        public string Name
        {
            get
            {
                return m_NameField;
            }
            set
            {
                m_NameField = value;
            }
        }

        public string Login
        {
            get
            {
                return m_LoginField;
            }
            set
            {
                m_LoginField = value;
            }
        }

        /// <summary>
        /// Serialized the same way as the other string members, as an ordinary child element.
        /// </summary>
        public string Password
        {
            get
            {
                return m_PasswordField;
            }
            set
            {
                m_PasswordField = value;
            }
        }

        public string Manufacturer
        {
            get
            {
                return m_ManufacturerField;
            }
            set
            {
                m_ManufacturerField = value;
            }
        }

        public string Reference
        {
            get
            {
                return m_ReferenceField;
            }
            set
            {
                m_ReferenceField = value;
            }
        }

        public string Uuid
        {
            get
            {
                return m_UuidField;
            }
            set
            {
                m_UuidField = value;
            }
        }

        public string IpAddress
        {
            get
            {
                return m_IpAddressField;
            }
            set
            {
                m_IpAddressField = value;
            }
        }

        /// <summary>
        /// Stored as a full int, so this class does not enforce any port range.
        /// </summary>
        public int RemotePort
        {
            get
            {
                return m_RemotePortField;
            }
            set
            {
                m_RemotePortField = value;
            }
        }

        public string StillImageUrl
        {
            get
            {
                return m_StillImageUrlField;
            }
            set
            {
                m_StillImageUrlField = value;
            }
        }

        public byte StillImageStreamingType
        {
            get
            {
                return m_StillImageStreamingTypeField;
            }
            set
            {
                m_StillImageStreamingTypeField = value;
            }
        }

        public string HighDefinitionStreamingUrl
        {
            get
            {
                return m_HighDefinitionStreamingUrlField;
            }
            set
            {
                m_HighDefinitionStreamingUrlField = value;
            }
        }

        public byte HighDefinitionStreamingType
        {
            get
            {
                return m_HighDefinitionStreamingTypeField;
            }
            set
            {
                m_HighDefinitionStreamingTypeField = value;
            }
        }

        public string LowDefinitionStreamingUrl
        {
            get
            {
                return m_LowDefinitionStreamingUrlField;
            }
            set
            {
                m_LowDefinitionStreamingUrlField = value;
            }
        }

        public byte LowDefinitionStreamingType
        {
            get
            {
                return m_LowDefinitionStreamingTypeField;
            }
            set
            {
                m_LowDefinitionStreamingTypeField = value;
            }
        }

        /// <summary>
        /// Writes the bytes as base64 text in a single element; for example, bytes 1, 2, 3 become
        /// "AQID".
        /// </summary>
        [XmlElement(DataType = "base64Binary")]
        public byte[] Snapshot
        {
            get
            {
                return m_SnapshotField;
            }
            set
            {
                m_SnapshotField = value;
            }
        }

        public string ImageSettings
        {
            get
            {
                return m_ImageSettingsField;
            }
            set
            {
                m_ImageSettingsField = value;
            }
        }

        /// <summary>
        /// Written as an attribute on the camera element, not as a child element.
        /// </summary>
        [XmlAttribute]
        public Guid Id
        {
            get
            {
                return m_IdField;
            }
            set
            {
                m_IdField = value;
            }
        }

        /// <summary>
        /// XmlSerializer checks this flag: while it is false, Id is left out of the output, and on
        /// read it becomes true when the attribute is present. XmlIgnore keeps the flag itself out
        /// of the XML.
        /// </summary>
        [XmlIgnore]
        public bool IdSpecified
        {
            get
            {
                return m_IdFieldSpecified;
            }
            set
            {
                m_IdFieldSpecified = value;
            }
        }

        #endregion Properties
    }
}
