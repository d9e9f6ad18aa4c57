/*
 * Holds one link row between an installation and a contact, stored in the installationRContacts
 * array. The link has its own optional Id attribute and two Guid references that are always
 * written.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.braroren.com/tl/database")]
    public class InstallationRContactXmlDatabaseBo
    {

        /// <summary>
        /// Together with ContactId, this forms the pair the row stands for. Neither has a Specified
        /// flag, so an unset value is written as Guid.Empty.
        /// </summary>
        private System.Guid m_InstallationIdField;

        private System.Guid m_ContactIdField;

        private System.Guid m_IdField;

        private bool m_IdFieldSpecified;

        public System.Guid InstallationId
        {
            get
            {
                return this.m_InstallationIdField;
            }
            set
            {
                this.m_InstallationIdField = value;
            }
        }

        public System.Guid ContactId
        {
            get
            {
                return this.m_ContactIdField;
            }
            set
            {
                this.m_ContactIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid Id
        {
            get
            {
                return this.m_IdField;
            }
            set
            {
                this.m_IdField = value;
            }
        }

        /// <summary>
        /// Must be set to true for the Id attribute to be written; it is left false after reading a
        /// row that has no Id.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified
        {
            get
            {
                return this.m_IdFieldSpecified;
            }
            set
            {
                this.m_IdFieldSpecified = value;
            }
        }
    }
}
