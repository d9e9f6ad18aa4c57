/*
 * Describes one device record inside the devices array of the import/export file. XmlSerializer
 * maps each public property to a child element of the same name, except Id, which becomes an XML
 * attribute. Value-type members cannot be null, so optional ones are paired with a companion bool
 * ending in Specified. XmlSerializer writes the value only when that flag is true, and it sets the
 * flag to true when it reads the value. Members without such a flag, such as InstallationId and
 * DateLastLogin, are always written, even when they hold their default value.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.braroren.com/tl/database")]
    public class DeviceXmlDatabaseBo
    {

        /// <summary>
        /// Guid with no Specified companion, so it is always written. An unset value goes out as
        /// Guid.Empty.
        /// </summary>
        private System.Guid m_InstallationIdField;

        /// <summary>
        /// Stored as a byte, so it is written as a number from 0 to 255; values outside that range
        /// cannot be held.
        /// </summary>
        private byte m_TypeField;

        /// <summary>
        /// String members are reference types: a null value leaves its element out of the XML, and
        /// a missing element reads back as null.
        /// </summary>
        private string m_NameField;

        private string m_AddressInovaField;

        private string m_DescriptionField;

        private string m_SerialNumberField;

        private string m_SoftVersionField;

        private string m_StackRadioVersionField;

        /// <summary>
        /// Always written because it has no Specified flag. If it is never set, it serializes as
        /// DateTime.MinValue.
        /// </summary>
        private System.DateTime m_DateLastLoginField;

        /// <summary>
        /// Written only when DateGaranteeSpecified is true. Otherwise the element is left out, and
        /// a reader gets DateTime.MinValue with the flag false.
        /// </summary>
        private System.DateTime m_DateGaranteeField;

        private bool m_DateGaranteeFieldSpecified;

        /// <summary>
        /// A plain bool with no Specified flag, so it is always written, as false when unset.
        /// </summary>
        private bool m_GaranteeDeclaredField;

        private string m_RefComField;

        private string m_RefCodeField;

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

        public byte Type
        {
            get
            {
                return this.m_TypeField;
            }
            set
            {
                this.m_TypeField = value;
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

        public string AddressInova
        {
            get
            {
                return this.m_AddressInovaField;
            }
            set
            {
                this.m_AddressInovaField = value;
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

        public string SerialNumber
        {
            get
            {
                return this.m_SerialNumberField;
            }
            set
            {
                this.m_SerialNumberField = value;
            }
        }

        public string SoftVersion
        {
            get
            {
                return this.m_SoftVersionField;
            }
            set
            {
                this.m_SoftVersionField = value;
            }
        }

        public string StackRadioVersion
        {
            get
            {
                return this.m_StackRadioVersionField;
            }
            set
            {
                this.m_StackRadioVersionField = value;
            }
        }

        public System.DateTime DateLastLogin
        {
            get
            {
                return this.m_DateLastLoginField;
            }
            set
            {
                this.m_DateLastLoginField = value;
            }
        }

        public System.DateTime DateGarantee
        {
            get
            {
                return this.m_DateGaranteeField;
            }
            set
            {
                this.m_DateGaranteeField = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML itself. XmlSerializer pairs it with
        /// DateGarantee purely by the name DateGarantee plus Specified, so renaming either property
        /// breaks the pairing and the date is then always written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateGaranteeSpecified
        {
            get
            {
                return this.m_DateGaranteeFieldSpecified;
            }
            set
            {
                this.m_DateGaranteeFieldSpecified = value;
            }
        }

        public bool GaranteeDeclared
        {
            get
            {
                return this.m_GaranteeDeclaredField;
            }
            set
            {
                this.m_GaranteeDeclaredField = value;
            }
        }

        public string RefCom
        {
            get
            {
                return this.m_RefComField;
            }
            set
            {
                this.m_RefComField = value;
            }
        }

        public string RefCode
        {
            get
            {
                return this.m_RefCodeField;
            }
            set
            {
                this.m_RefCodeField = value;
            }
        }

        /// <summary>
        /// Serialized as an Id attribute on the device element rather than as a child element.
        /// Other records point to this value through their Guid fields.
        /// </summary>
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
        /// Defaults to false, so a newly built object writes no Id attribute until this is set to
        /// true along with Id. After a read, it is true only if the attribute was present.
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
