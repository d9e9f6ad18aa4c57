/*
 * Describes one memory area record inside the memoryAreas array of the import/export file. It ties
 * a block of raw bytes to a device through DeviceId. Most members are numbers that are always
 * written, even at their default value. Content is written as base64 text and is left out when
 * null. Id is the only optional value type, controlled through IdSpecified.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.braroren.com/tl/database")]
    public class MemoryAreaXmlDatabaseBo
    {

        /// <summary>
        /// Has no Specified flag, so every memory area is written with a device reference, which is
        /// Guid.Empty if it was never set.
        /// </summary>
        private System.Guid m_DeviceIdField;

        private byte m_TypeField;

        /// <summary>
        /// Type and ReadWrite are bytes with a range of 0 to 255; Structure, Version and Descriptor
        /// are Int32. All five are always written, as 0 when unset.
        /// </summary>
        private byte m_ReadWriteField;

        private int m_StructureField;

        private int m_VersionField;

        private int m_DescriptorField;

        private byte[] m_ContentField;

        private System.DateTime m_DateLastLoginField;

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

        public byte ReadWrite
        {
            get
            {
                return this.m_ReadWriteField;
            }
            set
            {
                this.m_ReadWriteField = value;
            }
        }

        public int Structure
        {
            get
            {
                return this.m_StructureField;
            }
            set
            {
                this.m_StructureField = value;
            }
        }

        public int Version
        {
            get
            {
                return this.m_VersionField;
            }
            set
            {
                this.m_VersionField = value;
            }
        }

        public int Descriptor
        {
            get
            {
                return this.m_DescriptorField;
            }
            set
            {
                this.m_DescriptorField = value;
            }
        }

        /// <summary>
        /// DataType base64Binary makes XmlSerializer write the byte array as base64 text and decode
        /// it on read. A null array omits the element, while an empty array writes an empty
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] Content
        {
            get
            {
                return this.m_ContentField;
            }
            set
            {
                this.m_ContentField = value;
            }
        }

        /// <summary>
        /// Has no Specified flag, so it is always written; an unset value goes out as
        /// DateTime.MinValue.
        /// </summary>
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
        /// XmlIgnore keeps this flag out of the file. Id becomes an attribute on the memoryArea
        /// element only when this is true.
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
