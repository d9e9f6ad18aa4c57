/*
 * Describes one installation record inside the installations array of the import/export file. It
 * maps to XML the same way as the device record: properties become child elements, and Id becomes
 * an attribute. Four value-type members, DeviceId, DateLastConnection, DateReminder and Id, are
 * optional through a companion Specified bool. XmlSerializer writes each of them only when its
 * flag is true and sets the flag when it reads the value. DisplayAccessCode and AccessType have no
 * such flag and are always written. The string members are left out when null.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.braroren.com/tl/database")]
    public class InstallationXmlDatabaseBo
    {

        /// <summary>
        /// Unlike DeviceXmlDatabaseBo.InstallationId, this link is optional, so an installation
        /// record can be written without pointing at any device.
        /// </summary>
        private System.Guid m_DeviceIdField;

        /// <summary>
        /// Backing flag for DeviceIdSpecified, which is false by default. A DeviceId assigned
        /// without also setting this to true is not written.
        /// </summary>
        private bool m_DeviceIdFieldSpecified;

        private string m_NameField;

        private string m_DescriptionField;

        /// <summary>
        /// The Local and Remote pairs of serial number and video code are four independent strings.
        /// Each one is written only when it is non-null.
        /// </summary>
        private string m_LocalSerialNumberField;

        private string m_LocalCodeVideoField;

        private string m_RemoteSerialNumberField;

        private string m_RemoteCodeVideoField;

        private string m_AccessCodeField;

        /// <summary>
        /// A plain bool with no Specified flag, so it is always written, as false when unset.
        /// </summary>
        private bool m_DisplayAccessCodeField;

        /// <summary>
        /// Written only when DateLastConnectionSpecified is true. A record read without this
        /// element holds DateTime.MinValue here.
        /// </summary>
        private System.DateTime m_DateLastConnectionField;

        private bool m_DateLastConnectionFieldSpecified;

        /// <summary>
        /// Stored as a byte, so values range from 0 to 255. It has no Specified flag and is always
        /// written, as 0 when unset.
        /// </summary>
        private byte m_AccessTypeField;

        /// <summary>
        /// Optional in the same way as DateLastConnection, but through its own flag. Setting
        /// ReminderNote does not make this date get written.
        /// </summary>
        private System.DateTime m_DateReminderField;

        private bool m_DateReminderFieldSpecified;

        /// <summary>
        /// Has no link to DateReminder at the XML level; each of the two is written or left out on
        /// its own.
        /// </summary>
        private string m_ReminderNoteField;

        /// <summary>
        /// Becomes the Id attribute of the installation element. Device and link records refer to
        /// installations through this value.
        /// </summary>
        private System.Guid m_IdField;

        private bool m_IdFieldSpecified;

        public System.Guid DeviceId
        {
            get
            {
                return this.m_DeviceIdField;
            }
            set
            {
                this.m_DeviceIdField = value;
            }
        }

        /// <summary>
        /// XmlSerializer finds this flag by the name DeviceId plus Specified, and XmlIgnore keeps
        /// the flag itself out of the file. Renaming either property breaks the pairing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeviceIdSpecified
        {
            get
            {
                return this.m_DeviceIdFieldSpecified;
            }
            set
            {
                this.m_DeviceIdFieldSpecified = value;
            }
        }

        public string Name
        {
            get
            {
                return this.m_NameField;
            }
            set
            {
                this.m_NameField = value;
            }
        }

        public string Description
        {
            get
            {
                return this.m_DescriptionField;
            }
            set
            {
                this.m_DescriptionField = value;
            }
        }

        public string LocalSerialNumber
        {
            get
            {
                return this.m_LocalSerialNumberField;
            }
            set
            {
                this.m_LocalSerialNumberField = value;
            }
        }

        public string LocalCodeVideo
        {
            get
            {
                return this.m_LocalCodeVideoField;
            }
            set
            {
                this.m_LocalCodeVideoField = value;
            }
        }

        public string RemoteSerialNumber
        {
            get
            {
                return this.m_RemoteSerialNumberField;
            }
            set
            {
                this.m_RemoteSerialNumberField = value;
            }
        }

        public string RemoteCodeVideo
        {
            get
            {
                return this.m_RemoteCodeVideoField;
            }
            set
            {
                this.m_RemoteCodeVideoField = value;
            }
        }

        public string AccessCode
        {
            get
            {
                return this.m_AccessCodeField;
            }
            set
            {
                this.m_AccessCodeField = value;
            }
        }

        public bool DisplayAccessCode
        {
            get
            {
                return this.m_DisplayAccessCodeField;
            }
            set
            {
                this.m_DisplayAccessCodeField = value;
            }
        }

        public System.DateTime DateLastConnection
        {
            get
            {
                return this.m_DateLastConnectionField;
            }
            set
            {
                this.m_DateLastConnectionField = value;
            }
        }

        /// <summary>
        /// Paired by name with DateLastConnection. It is true after a read only if the element was
        /// present in the file.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateLastConnectionSpecified
        {
            get
            {
                return this.m_DateLastConnectionFieldSpecified;
            }
            set
            {
                this.m_DateLastConnectionFieldSpecified = value;
            }
        }

        public byte AccessType
        {
            get
            {
                return this.m_AccessTypeField;
            }
            set
            {
                this.m_AccessTypeField = value;
            }
        }

        public System.DateTime DateReminder
        {
            get
            {
                return this.m_DateReminderField;
            }
            set
            {
                this.m_DateReminderField = value;
            }
        }

        /// <summary>
        /// Paired by name with DateReminder; when false, the date element is left out even if a
        /// value was assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateReminderSpecified
        {
            get
            {
                return this.m_DateReminderFieldSpecified;
            }
            set
            {
                this.m_DateReminderFieldSpecified = value;
            }
        }

        public string ReminderNote
        {
            get
            {
                return this.m_ReminderNoteField;
            }
            set
            {
                this.m_ReminderNoteField = value;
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
        /// Defaults to false, so an Id assigned without setting this to true produces no Id
        /// attribute on output.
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
