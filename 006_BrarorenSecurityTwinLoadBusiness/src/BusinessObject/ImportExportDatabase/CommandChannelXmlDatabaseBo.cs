/*
 * XML record for one command channel in the shared database namespace: installation Guid, two byte
 * type codes, a name, a last-login time and an Id attribute. Each property only gets or sets its
 * private field, and IdSpecified controls whether Id is emitted.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase
{
    [Serializable]
    [XmlType(Namespace = "http://www.twinload.example/tl/database")]
    public class CommandChannelXmlDatabaseBo
    {
        #region Fields

        private Guid m_InstallationIdField;

        /// <summary>
        /// The two type codes are raw bytes, serialized as numbers; this class does not interpret
        /// them.
        /// </summary>
        private byte m_TypeCommandDeviceField;

        private byte m_TypeCommandChannelField;

        private string m_NameField;

        /// <summary>
        /// Has no Specified flag, so it is always written, and it keeps DateTime.MinValue when the
        /// element is missing on read.
        /// </summary>
        private System.DateTime m_DateLastLoginField;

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

        public byte TypeCommandDevice
        {
            get
            {
                return m_TypeCommandDeviceField;
            }
            set
            {
                m_TypeCommandDeviceField = value;
            }
        }

        public byte TypeCommandChannel
        {
            get
            {
                return m_TypeCommandChannelField;
            }
            set
            {
                m_TypeCommandChannelField = value;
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

        /// <summary>
        /// Serialized as xs:dateTime text by XmlSerializer.
        /// </summary>
        public DateTime DateLastLogin
        {
            get
            {
                return m_DateLastLoginField;
            }
            set
            {
                m_DateLastLoginField = value;
            }
        }

        /// <summary>
        /// Written as an attribute of the channel element rather than as a child element.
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
        /// While this is false, XmlSerializer leaves the Id attribute out; on read it is set to
        /// true when the attribute exists. The flag itself is never serialized.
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
