using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase
{
    /// <summary>
    /// XML record for one command device in the shared database namespace: a channel Guid, a byte
    /// group type, a name, a last-login time and an Id attribute, each stored directly in its
    /// private field.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.twinload.example/tl/database")]
    public class CommandDeviceXmlDatabaseBo {
        
        #region Fields

        /// <summary>
        /// A plain Guid element; nothing here checks that it matches any channel record.
        /// </summary>
        private Guid m_CommandChannelIdField;
        
        private byte m_TypeCommandGroupField;
        
        private string m_NameField;

        /// <summary>
        /// Has no Specified companion, so it is written on every serialization and defaults to
        /// DateTime.MinValue when absent.
        /// </summary>
        private System.DateTime m_DateLastLoginField;
        
        private Guid m_IdField;
        
        private bool m_IdFieldSpecified;
        
        #endregion Fields

        #region Properties
        
        public Guid CommandChannelId {
            get {
                return m_CommandChannelIdField;
            }
            set {
                m_CommandChannelIdField = value;
            }
        }
        
        public byte TypeCommandGroup {
            get {
                return m_TypeCommandGroupField;
            }
            set {
                m_TypeCommandGroupField = value;
            }
        }
        
        public string Name {
            get {
                return m_NameField;
            }
            set {
                m_NameField = value;
            }
        }

        public DateTime DateLastLogin {
            get {
                return m_DateLastLoginField;
            }
            set {
                m_DateLastLoginField = value;
            }
        }
        
        /// <summary>
        /// The only member mapped to an attribute; all the others become child elements.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Guid Id {
            get {
                return m_IdField;
            }
            set {
                m_IdField = value;
            }
        }
        
        /// <summary>
        /// Controls whether Id is emitted: false omits the attribute, and XmlSerializer sets it to
        /// true on read when the attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return m_IdFieldSpecified;
            }
            set {
                m_IdFieldSpecified = value;
            }
        }

        #endregion Properties
    }
}
